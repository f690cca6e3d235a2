using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.JdOrderPrint.Tests
{
    /// <summary>
    /// The list's 批量修改 → 打印信息 / 发货人信息, 删除订单 → 删除历史订单 / 订单数据迁移 and 系统设置 → 列表显示设置: each dialog opened through the
    /// presenter that the tool's registers give the order list (OrderListPresenter resolves it the same way), and used as a user would.
    /// </summary>
    public partial class JdOrderTests
    {
        /// <summary>
        /// 批量修改 → 打印信息 → 确定 with a printer and a start number: the waiting orders get the template's courier and their numbers by the
        /// courier's rule, and the printer becomes the print settings'.
        /// </summary>
        [Fact]
        public void PrintInfoGivesTheOrdersTheTemplatesCourierAndNumbers()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
            toolDb.ExecuteNonQuery("update bill_printSet set logisticsprinters = {0}", "别的打印机");
            IList<Bill_order> handedBack = null;

            UseDialog<View.BatchEditPrintInfoView>(view =>
            {
                object numbers = view.ViewShip;
                ChoosePrinter((ComboBox)Field(numbers, "cmbPrinter"));
                ((TextBox)Field(numbers, "txtLogisticNo")).Text = "100000000001";
                Click(view, "btnOK_Click");
            }, () => ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(orders.Select(o => o.Id).ToList(), out handedBack));

            IList<Bill_order> saved = toolDb.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "顺丰速运:100000000001", "顺丰速运:100000000010" }, saved.Select(o => o.Logisticscompany + ":" + o.Logisticsno).ToArray());
            Assert.Equal(2, handedBack.Count);
            Assert.Equal("快递打印机", toolDb.GetEntityListByWhere<Bill_printSet>("1=1").Single().Logisticsprinters);
        }

        /// <summary>
        /// 批量修改 → 发货人信息 → 确定: the orders get their shop's sender as 选择不同发货人 set it (the shop's default).
        /// </summary>
        [Fact]
        public void SenderInfoGivesTheOrdersTheirShopsSender()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            int shopId = AddShop(_pin, "JD-TOKEN-8001");
            IList<Bill_order> orders = PrintableOrders(toolDb, shopId);
            Bill_deliveryAddress other = toolDb.Insert(new Bill_deliveryAddress { Shopid = shopId, Contact = "钱发货", Province = "上海", City = "上海市", District = "浦东新区", Streetaddress = "世纪大道1号", Mobile = "137" });
            toolDb.ExecuteNonQuery("update sys_ShopDefault set deliveryAddressId = {0} where shopid = {1}", other.Id, shopId);

            UseDialog<View.BatchEditSalerInfoView>(view => Click(view, "btnOk_Click"),
                () => ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>().Start(orders.Select(o => o.Id).ToList(), out orders));

            Assert.All(toolDb.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(other.Id, o.Deliveryaddressid));
        }

        /// <summary>
        /// 删除订单 → 删除历史订单 → 删除 (confirmed): the shop's orders traded before the time go with their products, later ones stay.
        /// </summary>
        [Fact]
        public void HistoryDeleteRemovesTheShopsOrdersBeforeTheTime()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            int shopId = AddShop(_pin, "JD-TOKEN-8001");
            int old = TradedOrder(toolDb, shopId, "7001", 1, DateTime.Now.AddMonths(-5));
            TradedOrder(toolDb, shopId, "7002", 1, DateTime.Now.AddDays(-1));

            UseDialog<View.BatchDeleteOrderListView>(view =>
            {
                Answer(DialogResult.OK);
                Click(view, "btnDelete_Click");
                Pump(() => !view.Flag);
            }, () => ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>().Start(shopId));

            Assert.Equal(new[] { "7002" }, toolDb.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
            Assert.Empty(toolDb.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", old));
        }

        /// <summary>
        /// 删除订单 → 订单数据迁移 → 开始迁移: the shipped orders older than the chosen age go to an Excel file of the tool's export columns in
        /// the chosen folder and are removed; the settings the list's periodic migration reads are kept.
        /// </summary>
        [Fact]
        public void DataMigrationMovesTheOldShippedOrdersToAFile()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            int shopId = AddShop(_pin, "JD-TOKEN-8001");
            TradedOrder(toolDb, shopId, "7101", (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, DateTime.Now.AddDays(-40));
            TradedOrder(toolDb, shopId, "7102", (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, DateTime.Now.AddDays(-2));
            TradedOrder(toolDb, shopId, "7103", (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS, DateTime.Now.AddDays(-40));
            string dir = Path.Combine(Path.GetTempPath(), "jdmove-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);

            UseDialog<View.BackUpOrderDataView>(view =>
            {
                ((ComboBox)Field(view, "cmbOutTime")).SelectedValue = "30";
                ((TextBox)Field(view, "txtPath")).Text = dir;
                Answer(DialogResult.OK);
                Click(view, "btnStart_Click");
            }, () => ObjectGetter.GetPresenter<IBackUpOrderDataPresenter>().Start());

            Assert.Equal(new[] { "7102", "7103" }, toolDb.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            string file = Directory.GetFiles(dir).Single();
            Assert.EndsWith("京东订单迁移表(数量1).xls", file);
            using (FileStream stream = File.OpenRead(file))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal("7101", sheet.GetRow(1).GetCell(0).StringCellValue);
            }
            Assert.Equal("30", ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "JDDataBackUpOutTime", ""));
        }

        /// <summary>
        /// 系统设置 → 列表显示设置: a column of the 待发货 list hidden and saved is no longer among the columns the list reads.
        /// </summary>
        [Fact]
        public void ColumnSettingHidesAColumnOfTheWaitingOrdersList()
        {
            StartShell();
            OpenToolDb();
            string hidden = null;

            UseDialog<View.ColumnShowsSetView>(view =>
            {
                ListBox[] lists = view.Controls.OfType<ListBox>().ToArray();
                lists[0].SelectedItem = lists[0].Items.Cast<Bill_grid>().Single(g => g.Gridcode == "DFH");
                lists[2].SelectedIndex = lists[2].Items.Count - 1;
                hidden = ((Bill_gridColumn)lists[2].SelectedItem).Columncode;
                view.Controls.OfType<Button>().Single(b => b.Text == "<< 隐藏").PerformClick();
                view.Controls.OfType<Button>().Single(b => b.Text == "保存").PerformClick();
            }, () => ObjectGetter.GetPresenter<IColumnShowsSetPresenter>().Start());

            OrderGridColumnAndDataEntity grid = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity
            {
                shopId = 0, orderState = 1, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1, pageNum = 1
            });
            Assert.NotNull(hidden);
            Assert.NotEmpty(grid.billGridColumnList);
            Assert.DoesNotContain(hidden, grid.billGridColumnList.Select(c => c.Columncode));
        }

        /// <summary>An order of the shop in the given state, traded at the given time, with one product.</summary>
        private static int TradedOrder(Session toolDb, int shopId, string code, int state, DateTime traded)
        {
            Bill_order order = toolDb.Insert(new Bill_order { Shopid = shopId, Ordercode = code, State = state, Tradetime = traded, Receivername = "收" + code, Receivermobile = "138" + code });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Productname = "保温杯", Nums = 1, Price = 20m });
            return order.Id;
        }

        /// <summary>The next message box (a question or the end message) is answered with the given button.</summary>
        private static void Answer(DialogResult answer)
        {
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 50 };
            user.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                user.Stop();
                box.DialogResult = answer;
            };
            user.Start();
        }

        /// <summary>Runs the window's messages until the condition holds (the job's worker reports through them).</summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
