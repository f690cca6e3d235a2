using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// The ways orders come into the tool, as a user takes them in the started list: 录入订单 and 导入订单 on the tool bar, right-click →
    /// 复制订单. Each leaves its rows in bill_order / bill_orderProduct and the list shows the new orders when the job ends.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// 录入订单: a row of the entry window (receiver, phone, address, 收货人地区 chosen in its district window) given two goods in its
        /// 添加新商品 window, then 确定, is saved as one order of that district with those two goods, and the list shows it.
        /// </summary>
        [Fact]
        public void TheEnterOrderItemSavesAnOrderWithTwoGoodsAndListsIt()
        {
            StartShellWithTool();
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            db.ExecuteNonQuery("delete from bill_product"); // the goods catalogue, which the 添加新商品 window lists and hands back whole
            string receiver = "录" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // the shell's districts of platform 1 (the base data the district window lists): a province, its city and its district
            Session shellDb = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            shellDb.ExecuteNonQuery("delete from sys_sysDistrict where sysId = 1");
            int province = shellDb.Insert(new Renrafen.ToolBox.DbEntity.Sys_sysDistrict { Sysid = 1, District = "浙江省", Parentid = 0, Levels = 1 }).Id;
            int city = shellDb.Insert(new Renrafen.ToolBox.DbEntity.Sys_sysDistrict { Sysid = 1, District = "杭州市", Parentid = province, Levels = 2 }).Id;
            int district = shellDb.Insert(new Renrafen.ToolBox.DbEntity.Sys_sysDistrict { Sysid = 1, District = "西湖区", Parentid = city, Levels = 3 }).Id;
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);

                Use<OrderEnterView>(entry =>
                {
                    DataGridView orders = (DataGridView)entry.Controls.Find("dgvNewOrder", true).Single();
                    orders.Rows[0].Cells["buyerName"].Value = receiver;
                    orders.Rows[0].Cells["buyerPhone"].Value = "13800000005";
                    orders.Rows[0].Cells["buyerAddress"].Value = "文三路5号";
                    orders.CurrentCell = orders.Rows[0].Cells["buyerAdd"];
                    Use<DistinctSettingView>(region => Click(region, "确定"), () => typeof(OrderEnterView).GetMethod("dgvNewOrder_CellClick",
                        BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entry, new object[] { orders, new DataGridViewCellEventArgs(2, 0) }));
                    Use<AddProductView>(goods =>
                    {
                        DataGridView rows = (DataGridView)goods.Controls.Find("dgvNewProduct", true).Single();
                        object[][] typed = { new object[] { "茶杯", "T1", 10, 2 }, new object[] { "茶碟", "T2", 5, 3 } };
                        for (int i = 0; i < typed.Length; i++)
                        {
                            rows.Rows[i].Cells["productName"].Value = typed[i][0];
                            rows.Rows[i].Cells["outerCode"].Value = typed[i][1];
                            rows.Rows[i].Cells["price"].Value = typed[i][2];
                            rows.Rows[i].Cells["nums"].Value = typed[i][3];
                        }
                        Click(goods, "确定");
                    }, () => typeof(OrderEnterView).GetMethod("dgvNewOrder_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(entry, new object[] { orders, new DataGridViewCellEventArgs(orders.Columns["AddProduct"].Index, 0) }));
                    Click(entry, "确定");
                }, () => Item(list, "tsbEnterOrder").PerformClick());

                Bill_order order = db.GetEntityListByWhere<Bill_order>("receiverName = {0}", receiver).Single();
                shellDb.ExecuteNonQuery("delete from sys_sysDistrict where sysId = 1");
                Assert.Equal("13800000005", order.Receivermobile);
                Assert.Equal("浙江省杭州市西湖区:" + district, order.Receiverdistrict + ":" + order.Receiverdistrictid);
                Assert.Equal(new[] { "茶杯:2", "茶碟:3" }, Goods(db, order));
                Assert.Contains(order.Ordercode, Rows(list));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 录入订单 with a row of a name alone above a whole row: 确定 asks 姓名，电话，地址中包含空值，确定要继续操作吗？ and its 确定 goes on,
        /// leaving the part row out: the whole row is saved as an order and the window closes.
        /// </summary>
        [Fact]
        public void TheEnterOrderItemGoesOnPastAPartRowWhenItsQuestionIsConfirmed()
        {
            StartShellWithTool();
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            string part = "缺" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string whole = "全" + Guid.NewGuid().ToString("N").Substring(0, 6);
            bool closed = false;
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);

                Use<OrderEnterView>(entry =>
                {
                    DataGridView orders = (DataGridView)entry.Controls.Find("dgvNewOrder", true).Single();
                    orders.Rows[0].Cells["buyerName"].Value = part;
                    orders.Rows[1].Cells["buyerName"].Value = whole;
                    orders.Rows[1].Cells["buyerPhone"].Value = "13800000006";
                    orders.Rows[1].Cells["buyerAddress"].Value = "文三路6号";
                    Answer(DialogResult.OK);
                    Click(entry, "确定");
                    closed = !entry.Visible;
                    entry.Close();
                }, () => Item(list, "tsbEnterOrder").PerformClick());

                Assert.Empty(db.GetEntityListByWhere<Bill_order>("receiverName = {0}", part));
                Assert.Equal("13800000006", db.GetEntityListByWhere<Bill_order>("receiverName = {0}", whole).Single().Receivermobile);
                Assert.True(closed);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 导入订单: a CSV file of two orders (the first of two lines, a product each) given to the import window and 确定 ends in 导入完成 and
        /// leaves the two orders with their goods; the list shows both.
        /// </summary>
        [Fact]
        public void TheImportItemSavesTheTwoOrdersOfAFileAndListsThem()
        {
            StartShellWithTool();
            string first = "I" + Guid.NewGuid().ToString("N").Substring(0, 8), second = first + "B";
            string file = Path.Combine(Path.GetTempPath(), first + ".csv");
            // written in the code page that the window reads a CSV file with
            File.WriteAllText(file, "订单编号,收货人姓名,联系手机,收货地址,商品名称,商家编码,数量\n" + first + ",卫五,13700000003,文三路3号,茶壶,H1,2\n"
                + first + ",卫五,13700000003,文三路3号,茶盖,H2,1\n" + second + ",卫六,13700000004,文三路4号,茶托,H3,3\n", Encoding.Default);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                string answer = null;

                try
                {
                    Use<OrderImportView>(dialog =>
                    {
                        dialog.Controls.Find("filenameText", true).Single().Text = file;
                        answer = Answered(() => Click(dialog, "确定"));
                    }, () => Item(list, "tsbImport").PerformClick());
                }
                finally
                {
                    File.Delete(file);
                }

                Assert.Equal("导入完成", answer);
                Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Bill_order one = db.GetEntityListByWhere<Bill_order>("orderCode = {0}", first).Single();
                Bill_order two = db.GetEntityListByWhere<Bill_order>("orderCode = {0}", second).Single();
                Assert.Equal("卫五:13700000003", one.Receivername + ":" + one.Receivermobile);
                Assert.Equal(new[] { "茶壶:2", "茶盖:1" }, Goods(db, one));
                Assert.Equal(new[] { "茶托:3" }, Goods(db, two));
                Assert.Contains(first, Rows(list));
                Assert.Contains(second, Rows(list));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click → 复制订单 on one chosen order saves a copy of it under a new order code, with its goods, and the list shows the copy.
        /// </summary>
        [Fact]
        public void TheCopyOrderItemCopiesTheChosenOrderWithItsGoods()
        {
            StartShellWithTool();
            string receiver = "复" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string code = EnterOrder(receiver, "茶碗", 4);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);

                Item(list, "tsCopyOrder").PerformClick();

                Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Bill_order copy = db.GetEntityListByWhere<Bill_order>("receiverName = {0}", receiver).Single(o => o.Ordercode != code);
                Assert.Equal(new[] { "茶碗:4" }, Goods(db, copy));
                Assert.Contains(copy.Ordercode, Rows(list));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>The goods rows of the order (joined by its id and code), each as name:count.</summary>
        private static IList<string> Goods(Session db, Bill_order order)
        {
            return db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} and orderCode = {1}", order.Id, order.Ordercode)
                .Select(p => p.Productname + ":" + p.Nums).OrderBy(g => g, StringComparer.Ordinal).ToList();
        }

        /// <summary>Runs the step; the message box that it shows is read and closed. Gives the box's text.</summary>
        private static string Answered(Action step)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();
            step();
            timer.Stop();
            return text;
        }
    }
}
